-- One branch, its registration row (no key), and one QA template with advice ranges.
insert into params.tb_branch values ('0001', '总部营业部');
insert into evaluation.tb_reg values ('0001', '总部营业部', '');

insert into evaluation.tb_version values (1, '个人客户风险承受能力问卷', '个人客户适用', 'QA', '', '0');
insert into evaluation.tb_title values (1, 0, '基本情况', ''), (1, 1, '投资经验', '');
insert into evaluation.tb_sub_title values (1, 0, 0, '您的年龄是？', '', '0', '1', '1'), (1, 0, 1, '您的家庭年收入是？', '', '0', '1', '1'),
  (1, 1, 0, '您的投资经验有多少年？', '', '0', '1', '1');
insert into evaluation.tb_answer_model values (1, 0, 0, '1', '60岁以上', 1), (1, 0, 0, '2', '30至60岁', 3), (1, 0, 0, '3', '30岁以下', 5),
  (1, 0, 1, '1', '10万元以下', 1), (1, 0, 1, '2', '10万元以上', 3),
  (1, 1, 0, '1', '没有经验', 1), (1, 1, 0, '2', '5年以下', 3), (1, 1, 0, '3', '5年以上', 5);
insert into evaluation.tb_advice values (1, 0, '保守型', 0, 5, '建议投资低风险产品，如存款、国债。'), (1, 1, '稳健型', 6, 9, '建议投资中低风险产品。'),
  (1, 2, '积极型', 10, 100, '可投资中高风险产品。');
